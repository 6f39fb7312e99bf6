/*
 * Decides whether a camera's capability data must be fetched over HTTP, and caches it when it is
 * fetched. GetCapabilityInfo first returns early for equipment types flagged without capability
 * info, for cameras under a security recorder, and for several model cases. It then sends a
 * GetInfo CGI and, when still needed, a capability CGI over the same connection. The result goes
 * into CapabilityInfoManager under _lockObject, and the display catalog name of RS485 cameras is
 * adjusted. The rest of the file copies a master row's port to checked rows, finds AI Privacy
 * Guard rows, corrects stream types in the registration tree and manages fixed-size arrays of task
 * slots.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Lorvolin.Bus.Asx.FW.APLogLib.APLog;
using Lorvolin.Bus.Asx.FW;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvanceSettingInnerSetupRecording.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerSetupRecording : UserControl
    {
        #region メソッド
        /// <summary>
        /// Returns true when no fetch is needed or the capability data was cached, and false on CGI
        /// failure or rejected data. result is assigned only when GetInfo returns non-null, so
        /// otherwise the caller's value stays as passed in.
        /// </summary>
        private bool GetCapabilityInfo(AdvancedSettingViewModel cameraInfo, ref CatalogInfoCallCgiResult result)
        {
            bool ret = false;

            #region CGI情報未取得端末
            // The equipment type's "CapabilityInfo" entry is compared with false.ToString(), which
            // is "False", using case-sensitive string equality.
            if (false.ToString() == EquipmentManager.Instance.GetEquipmentType(cameraInfo.DeviceInfo.CatalogName, cameraInfo.DeviceInfo.VersionNo).GetInfo("CapabilityInfo"))
            {
                ret = true;
                return ret;
            }
            #endregion


            #region レコーダー下カメラでのCapability対応
            // レコーダー下カメラはGetInfoを行わない。
            if (cameraInfo.ParentDeviceInfo.RecorderInfo.Security == true)
            {
                ret = true;
                return ret;
            }
            #endregion

            Print(ASM300, LogLevel.DEBUG, "AdvancedSettingInnerSetupRecording.GetCapabilityInfo() レコーダー下カメラのCapability情報取得開始");

            bool isSSL = false;

            // Maps the view model's SSL setting to the boolean flag that HttpConnection expects.
            if (cameraInfo.SSL == (int)SSL.Use)
            {
                isSSL = true;
            }
            else
            {
                isSSL = false;
            }

            // The same connection object is reused for the GetInfo and capability requests, so
            // both use the same address, credentials, SSL flag and authentication type.
            HttpConnection connection = new HttpConnection(cameraInfo.IPAddress, cameraInfo.PortNumber, null, 0, false,
                cameraInfo.DeviceInfo.CameraLogId, SecureStringConverter.Encode(cameraInfo.DeviceInfo.CameraLogPass),
                isSSL, (HttpConnection.AuthenticationType)cameraInfo.Authentication, false);

            var getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgiForCapability(connection);

            if (getInfoData != null)
            {
                // Copied before the success check, so the caller also receives failure codes.
                result = getInfoData.Result;

                //CGI通信結果成功
                if (getInfoData.Result == CatalogInfoCallCgiResult.Success)
                {
                    #region オンラインアップデート確認
                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(cameraInfo.DeviceInfo.BaseCatalogName) == false)
                    {
                        // If DispCatalogName is null, the null-conditional Contains yields null,
                        // and null == false is false, so the update check is skipped.
                        if (cameraInfo.DeviceInfo?.DispCatalogName?.Contains("U61300") == false)
                        {
                            // The fetch is skipped when the real-name check passes and the stored
                            // XML version is at least the camera's. Example: an XML version of 2.1
                            // with a camera reporting 2.05 returns true at once. If TryParse
                            // fails, version stays 0, so any non-negative XML version passes.
                            bool isRealName = CapabilityInfoManager.Instance.CheckRealName(cameraInfo.DeviceInfo.DispCatalogName, cameraInfo.DeviceInfo.VersionNo, getInfoData.Item.DispCatalogName);
                            float xmlVersion = CapabilityInfoManager.Instance.GetXmlVersion(cameraInfo.DeviceInfo.DispCatalogName);
                            float version;
                            float.TryParse(EquipmentManager.AdjustVersion(getInfoData.Item.Version), NumberStyles.Any, CultureInfo.InvariantCulture, out version);
                            if (isRealName == true && xmlVersion >= version)
                            {
                                // 処理完了
                                ret = true;
                                return ret;
                            }
                        }
                    }
                    #endregion

                    #region 5m全方位カメラ
                    // 5M fisheye models return true without requesting capability data.
                    if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(cameraInfo.DeviceInfo.DispCatalogName) == true)
                    {
                        APLog.PrintEx("※※※", LogLevel.DEBUG, "5M全方位カメラ用暫定処理");
                        ret = true;
                        return ret;
                    }
                    #endregion

                    // I-PRO過去機種判定
                    if(DeviceSettingCommon.IsI_PRO_Old(cameraInfo?.DeviceInfo?.DispCatalogName) == true)
                    {
                        APLog.PrintEx(ASM300, LogLevel.DEBUG, $"過去機種カメラの為、Capabilityを取得しない");
                        ret = true;
                        return ret;
                    }

                    // Overwritten with the camera-reported version before the request, so the
                    // cache entries below are keyed by that version.
                    cameraInfo.DeviceInfo.VersionNo = getInfoData.Item.Version;
                    var capabilityInfo = CapabilityCgiSender.Instance.Send(connection);

                    if (capabilityInfo != null && capabilityInfo.Result == CapabilityCgiResult.Success)
                    {
                        // Serializes the check-and-update of the capability cache among callers
                        // that lock the same object.
                        lock (_lockObject)
                        {
                            //Capability情報がカメラ固有でない場合はキャッシュしない
                            if (CapabilityInfoCommon.CheckCamera(capabilityInfo.ConvertedData) == false)
                            {
                                Print(ASM300, LogLevel.DEBUG, "★Capability情報がカメラ以外の為破棄");
                                // ret is still false here, so discarded non-camera data reports
                                // failure.
                                return ret;
                            }


                            // Only when both default-type checks pass does ret become true.
                            // Non-RS485 cameras are cached here; RS485 cameras are handled
                            // separately below.
                            if (CapabilityInfoCommon.CheckDefaultPanTiltType(capabilityInfo.ConvertedData)
                                && CapabilityInfoCommon.CheckDefaultCompressType(capabilityInfo.ConvertedData))
                            {
                                if (checkRS485Camera(cameraInfo.DeviceInfo.DispCatalogName) == false)
                                {
                                    CapabilityInfoManager.Instance.AddTemp(cameraInfo.DeviceInfo.DispCatalogName, cameraInfo.DeviceInfo.VersionNo, capabilityInfo.Data, getInfoData.Item.DispCatalogName);
                                }
                                ret = true;
                            }
                            // The RS485 branch runs regardless of the default-type checks, so
                            // RS485 data can be cached while the method still returns false.
                            if (checkRS485Camera(cameraInfo.DeviceInfo.DispCatalogName))
                            {
                                if (CapabilityInfoCommon.CheckRS485Function(capabilityInfo.Data))
                                {
                                    // The code treats the suffix as seven characters long.
                                    // Example: for a 12-character name, the suffix counts as
                                    // present only when its last occurrence starts at index 5;
                                    // otherwise it is appended.
                                    var lastIndex = cameraInfo.DeviceInfo.DispCatalogName.LastIndexOf(RS485CamCatalogNameSub);
                                    if (cameraInfo.DeviceInfo.DispCatalogName.Length - 7 != lastIndex)
                                    {
                                        cameraInfo.DeviceInfo.DispCatalogName += RS485CamCatalogNameSub;
                                    }
                                }
                                else
                                {
                                    var lastIndex = cameraInfo.DeviceInfo.DispCatalogName.LastIndexOf(RS485CamCatalogNameSub);
                                    if (cameraInfo.DeviceInfo.DispCatalogName.Length - 7 == lastIndex)
                                    {
                                        // When the RS485 function is absent, the trailing seven
                                        // characters are removed if they are the suffix.
                                        cameraInfo.DeviceInfo.DispCatalogName = cameraInfo.DeviceInfo.DispCatalogName.Substring(0, cameraInfo.DeviceInfo.DispCatalogName.Length - 7);
                                    }
                                }
                                // Deleting before AddTemp replaces any entry under the possibly
                                // renamed key instead of adding a second one.
                                CapabilityInfoManager.Instance.Delete(cameraInfo.DeviceInfo.DispCatalogName, cameraInfo.DeviceInfo.VersionNo);
                                CapabilityInfoManager.Instance.AddTemp(cameraInfo.DeviceInfo.DispCatalogName, cameraInfo.DeviceInfo.VersionNo, capabilityInfo.Data, getInfoData.Item.DispCatalogName);
                            }
                        }
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Reloads the RS485 list on every call. A name matches when it contains any listed catalog
        /// name as a substring, so longer names with extra suffixes still count.
        /// </summary>
        private bool checkRS485Camera(string dispCatalogName)
        {
            RS485Camera.Instance.Load();

            bool ret = false;
            foreach (var catalogName in RS485Camera.Instance.RS485CameraCollection())
            {
                if (dispCatalogName.Contains(catalogName))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        #endregion
        #region イベント
        /// <summary>
        /// PortNumber(TextColumn)でのキー操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PortNumberTextColumn_KeyDown(object sender, KeyEventArgs e)
        {
            // PORTフォーカス
            var vm = (AdvancedSettingViewModel)((TextBox)sender).DataContext;

            // 一覧取得
            var list = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;

            // カメラ、フォーカス：レコーダー、押されたKeyがEnterの場合
            if (vm.IsMaster && list != null && e.Key == Key.Return)
            {
                // Only runs when Enter is pressed on the master row. Each checked, supported,
                // non-master row that is not a V-series model takes the master's port.
                foreach (var item in list)
                {
                    // チェックを付けているカメラのPORTに、フォーカスのPORT値を設定する
                    if (!item.IsMaster && item.IsChecked && item.IsSupportedCamera && !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(item.SearchModelName))
                    {
                        item.PortNumber = vm.PortNumber;
                    }
                }
            }
        }
        public delegate void DelegateSetbin(Dictionary<string, RecorderBinModel> recorderBinDic);
        public delegate void DelegateSetNonRegistCameraForRecorderCameraList(ObservableCollection<AdvancedSettingTreeNodeViewModel> registInfo, Dictionary<int, int> nodeIdChannelIdDic = null);

        /// <summary>
        /// 「AI Privacy Guard」に対応したパレットであれば、「AI Privacy Guard用配置＝無し」のものを探す
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private AdvancedSettingViewModel GetAiPrivacyGuardChInfo(string ip, int ch)
        {
            // Returns the first row with AI Privacy Guard marked NotArranged whose parent IP and
            // channel both match, or null when no row matches.
            var list = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;

            foreach (var item in list)
            {
                if (item.IsAiPrivacyGuard == (int)SupportAiPrivacy.NotArranged
                    && item.ParentDeviceInfo != null
                    && ip == item.ParentDeviceInfo.IpAddress && ch == item.IsAiPrivacyGuardCh)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// アドバンスド設定変更時にストリームタイプを変更する
        /// </summary>
        private void ChangeStreamType()
        {
            //カメラ＋Modeの圧縮方式がH.264,ストリームタイプがTripleと解釈されてしまう
            //場合について、ストリームタイプをDualに変更する
            foreach (AdvancedSettingTreeNodeViewModel parentNode in RegistTree?.ItemsSource)
            {
                // Top-level nodes are corrected by their own view model; their children are
                // handled in the loop below.
                if (parentNode?.AdvancedViewModel != null)
                {
                    //カメラ＋ModeのときH.264,トリプルになる
                    if (parentNode?.EquipmentType == ESearchModelClassification.CAMERAWITHMODE &&
                        parentNode?.AdvancedViewModel?.Live == 2 &&
                        parentNode?.AdvancedViewModel?.CompressionTechnology == 1 &&
                        parentNode?.AdvancedViewModel?.StreamType == 1)
                    {
                        // Live 2 with compression 1 and stream type 1 is the combination the
                        // comment above describes; stream type 2 replaces it.
                        parentNode.AdvancedViewModel.StreamType = 2;
                    }
                }

                if (parentNode?.Nodes?.Count > 0)
                {
                    // Children are matched against the parent's equipment type, because the
                    // camera-with-mode classification is held on the parent node.
                    foreach (var childNode in parentNode.Nodes)
                    {
                        //カメラ＋ModeのときH.264,トリプルになる
                        if (childNode?.AdvancedViewModel != null &&
                           parentNode?.EquipmentType == ESearchModelClassification.CAMERAWITHMODE &&
                           childNode?.AdvancedViewModel?.Live == 2 &&
                           childNode?.AdvancedViewModel?.CompressionTechnology == 1 &&
                           childNode?.AdvancedViewModel?.StreamType == 1)
                        {
                        childNode.AdvancedViewModel.StreamType = 2;

                        }
                    }
                }
            }
        }

        #region Task-Helper
        /// <summary>
        /// タスク配列から空き地を取得までの待機処理
        /// </summary>
        /// <param name="arrayTask">配列</param>
        /// <param name="msec">タイムアウト値[msec]</param>
        private int WaitFreeIndex(Task[] arrayTask, int msec)
        {
            // Returns the first free slot at once. Otherwise it blocks up to msec in Task.WaitAny,
            // which returns the index of a finished task or -1 on timeout. By then GetFreeIndex
            // has shown the array holds no null entries, which WaitAny would reject.
            if (arrayTask == null) return -1;

            int nIndex = GetFreeIndex(arrayTask);
            if (nIndex < 0)
            {
                nIndex = Task.WaitAny(arrayTask, msec);
            }

            return nIndex;
        }

        /// <summary>
        /// タスク配列の待機処理
        /// </summary>
        /// <remarks>
        /// 空の場合はtrueを返す。
        /// 配列数が0の場合もtrueを返答する。
        /// </remarks>
        /// <param name="arrayTask">配列</param>
        /// <param name="msec">タイムアウト値[msec]</param>
        /// <returns><c>true</c>完了、<c>false</c>タイムアウト</returns>
        private bool WaitAllSwitchingCompleted(Task[] arrayTask, int msec)
        {
            // A null array returns false, while an empty array, or one holding only nulls, returns
            // true because WaitAll on an empty array completes at once.
            if (arrayTask == null) return false;

            // Nulls are filtered out because Task.WaitAll throws on null elements; unused slots
            // are left null.
            arrayTask = arrayTask.Where(x => x != null).ToArray();

            return Task.WaitAll(arrayTask, msec);
        }

        private int GetFreeIndex(Task[] arrayTask)
        {
            if (arrayTask == null) return -1;

            var nIndex = -1;
            for (var index = 0; index < arrayTask.Length; ++index)
            {
                // A slot is free if it is empty or its task has finished in any state. IsCompleted
                // is also true for canceled and faulted tasks, so the extra checks do not change
                // the result.
                if (arrayTask[index] == null || arrayTask[index].IsCompleted || arrayTask[index].IsCanceled || arrayTask[index].IsFaulted)
                {
                    nIndex = index;
                    break;
                }
            }

            return nIndex;
        }
        #endregion
        #endregion
    }
}
