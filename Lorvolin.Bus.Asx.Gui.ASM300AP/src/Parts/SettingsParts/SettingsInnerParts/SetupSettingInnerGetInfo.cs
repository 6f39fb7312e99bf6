/*
 * Fetches catalog information or certificate expiry for a list of devices in the background and
 * keeps one result per device. Each public method clears Results, then hands a new
 * BackgroundWorker and ConnectionCompleted to EquipmentCatalogListSetting, which reports each
 * device through that callback. When the worker completes, any error is logged and
 * DelegateNoticeCompletedGetInfo is raised.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// セットアップ設定: 選択した機器から情報(カタログ、証明書期限)を取得し、DBへ保存する
    /// </summary>
    public class SetupSettingInnerGetInfo
    {
        /// <summary>
        /// 取得完了通知
        /// </summary>
        public delegate void NoticeCompletedGetInfo();

        /// <summary>
        /// 取得完了時に呼ぶ処理
        /// </summary>
        public NoticeCompletedGetInfo DelegateNoticeCompletedGetInfo;

        /// <summary>
        /// 機器ごとの取得結果
        /// </summary>
        public Dictionary<EquipmentSettingDataModel, EquipmentCatalogSetting.ResultType> Results { get; } = new Dictionary<EquipmentSettingDataModel, EquipmentCatalogSetting.ResultType>();

        private Window _window;

        /// <summary>
        /// 機器情報を取得し、isSave のとき DB へ保存する
        /// </summary>
        /// <param name="eqList">対象機器</param>
        /// <param name="window">表示先ウィンドウ</param>
        /// <param name="isSave">DB保存する</param>
        /// <param name="isCheckRecoder">レコーダー確認のみ</param>
        public void SetEquipmentInfo(List<EquipmentSettingDataModel> eqList, Window window, bool isSave, bool isCheckRecoder)
        {
            _window = window;
            // Cleared at each start, so results from an earlier run are not kept.
            Results.Clear();
            BackgroundWorker bw = CreateWorker();
            // The edit type and the isSave and isCheckRecoder flags are passed through unchanged.
            new EquipmentCatalogListSetting().GetEquipmentCatalogListSettingForSetup(bw, eqList,
                EquipmentCatalogSetting.EditType.AddType, ConnectionCompleted, isSave, isCheckRecoder);
        }

        /// <summary>
        /// 機器の証明書期限を取得する
        /// </summary>
        /// <param name="eqList">対象機器</param>
        /// <param name="window">表示先ウィンドウ</param>
        public void GetExpirationDate(List<EquipmentSettingDataModel> eqList, Window window)
        {
            _window = window;
            Results.Clear();
            BackgroundWorker bw = CreateWorker();
            new EquipmentCatalogListSetting().GetExpirationDateForSetup(bw, eqList, ConnectionCompleted);
        }

        private BackgroundWorker CreateWorker()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.RunWorkerCompleted += (s, e) =>
            {
                // The notice is raised after an error too; Results then holds only the devices
                // reported before it.
                if (e.Error != null)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.ERROR, "ex=" + e.Error);
                }
                DelegateNoticeCompletedGetInfo?.Invoke();
            };
            return bw;
        }

        private void ConnectionCompleted(EquipmentSettingDataModel device, EquipmentCatalogSetting.ResultType result)
        {
            // The lock guards the dictionary in case devices are reported from more than one
            // thread.
            lock (Results)
            {
                // A device reported twice keeps its last result.
                Results[device] = result;
            }
            // The row shows the result's enum name and switches to the error color for any result
            // other than Ok.
            device.Result = result.ToString();
            device.ErrorColor = result != EquipmentCatalogSetting.ResultType.Ok;
        }
    }
}
