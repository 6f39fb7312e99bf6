/*
 * Final wizard step: shows the devices to register in a result grid, saves them to the database
 * and sends recorder configuration files using each node's address, FTP port and credentials.
 * SetEquipmentInfo must be called before the buttons are used; it replaces the device list, the
 * per-MAC configuration dictionary and the finish callback, while SetBin can later swap only the
 * dictionary. Save writes every node and records its result; Send saves first and transmits only
 * when every save succeeded. Both write per-node results onto the view models in place, then
 * rebind the grid so the results appear; exceptions are logged rather than rethrown.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents.SettingContent;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerSendConfig.xaml の相互作用ロジック
    /// 設定送信: 登録する機器を DB へ保存し、レコーダーへ設定ファイルを送る
    /// </summary>
    public partial class AdvancedSettingInnerSendConfig : Grid
    {
        /// <summary>
        /// 戻る処理
        /// </summary>
        public delegate void BackToSetupRecording();

        /// <summary>
        /// 戻るボタンで呼ぶ処理
        /// </summary>
        public BackToSetupRecording DelegateBack { get; set; }

        private Window _window;
        private List<AdvancedSettingTreeNodeViewModel> _treeInfoList = new List<AdvancedSettingTreeNodeViewModel>();
        private FinishEquipmentSetting _delegateFinish;
        /// <summary>
        /// Keyed by MAC address; SendRecorderSetting looks up each node's configuration here and
        /// skips nodes without an entry.
        /// </summary>
        private Dictionary<string, RecorderBinModel> _binInfo = new Dictionary<string, RecorderBinModel>();
        private IEnumerable _detectedDevices;

        public AdvancedSettingInnerSendConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 送信する機器を設定する
        /// </summary>
        /// <param name="window">表示先ウィンドウ</param>
        /// <param name="treeInfoList">登録する機器(レコーダーとその配下のカメラ)</param>
        /// <param name="delegateFinish">完了時に呼ぶ処理</param>
        /// <param name="binInfo">レコーダー設定ファイル(MACアドレスごと)</param>
        /// <param name="detectedDevices">探索された機器</param>
        public void SetEquipmentInfo(Window window, List<AdvancedSettingTreeNodeViewModel> treeInfoList, FinishEquipmentSetting delegateFinish,
            Dictionary<string, RecorderBinModel> binInfo, IEnumerable detectedDevices)
        {
            _window = window;
            // Null arguments become empty collections, so the save and send loops simply do
            // nothing.
            _treeInfoList = treeInfoList ?? new List<AdvancedSettingTreeNodeViewModel>();
            _delegateFinish = delegateFinish;
            _binInfo = binInfo ?? new Dictionary<string, RecorderBinModel>();
            _detectedDevices = detectedDevices;
            // ItemsSource is cleared first so the grid rebinds even when the same list instance is
            // passed again.
            ResultDataGrid.ItemsSource = null;
            ResultDataGrid.ItemsSource = _treeInfoList;
        }

        /// <summary>
        /// レコーダー設定ファイルを差し替える
        /// </summary>
        /// <param name="recorderBinDic">レコーダー設定ファイル(MACアドレスごと)</param>
        public void SetBin(Dictionary<string, RecorderBinModel> recorderBinDic)
        {
            // Replaces only the configuration files and leaves the device list as it is; null
            // empties the dictionary.
            _binInfo = recorderBinDic ?? new Dictionary<string, RecorderBinModel>();
        }

        /// <summary>
        /// 機器を DB へ保存する
        /// </summary>
        /// <returns>保存できなかった機器の数</returns>
        public int SaveEquipment()
        {
            // Counts failed nodes only; a node with neither RecorderInfo nor EquipmentInfo is
            // skipped and counts as neither success nor failure.
            int errorCount = 0;
            EquipmentSettingData settingData = new EquipmentSettingData();
            foreach (AdvancedSettingTreeNodeViewModel node in _treeInfoList)
            {
                // RecorderInfo is used when both are set.
                EquipmentModel model = node.RecorderInfo ?? node.EquipmentInfo;
                if (model == null)
                {
                    continue;
                }
                // Nodes already in the database are updated and others added; a successful add
                // sets IsDBRegistered, so pressing Save again updates instead of adding a second
                // time.
                EquipmentCatalogSetting.EditType editType = node.IsDBRegistered
                    ? EquipmentCatalogSetting.EditType.UpdateType : EquipmentCatalogSetting.EditType.AddType;
                // A return of 0 is success and clears any earlier error text; any other value
                // becomes the node's result text with the error flag set, for example 3 shows "3".
                // Reassigning model through ref does not change the node's own reference.
                int ret = settingData.SaveRecoderInfo(ref model, editType, node.DicChMicModel, node.DicMicChannelCh, node.PcMORInfoList);
                node.Result = ret == 0 ? string.Empty : ret.ToString();
                node.ErrorColor = ret != 0;
                if (ret != 0)
                {
                    errorCount++;
                }
                else
                {
                    node.IsDBRegistered = true;
                }
            }
            return errorCount;
        }

        /// <summary>
        /// レコーダーへ設定ファイルを送る
        /// </summary>
        /// <returns>送れなかったレコーダーの数</returns>
        public int SendRecorderSetting()
        {
            // Counts failed sends only; nodes with no MAC address, or no configuration entry for
            // it, are skipped and keep their save result.
            int errorCount = 0;
            RecorderBinFileComponent binFile = new RecorderBinFileComponent();
            foreach (AdvancedSettingTreeNodeViewModel node in _treeInfoList)
            {
                RecorderBinModel bin;
                if (node.MacAddress == null || !_binInfo.TryGetValue(node.MacAddress, out bin))
                {
                    continue;
                }
                // The model name is turned into the recorder model ID that the send call needs.
                int recModelID = DeviceSettingAssistant.GetRecorderModelIDForSetBin(node.ModelName);
                // The plain password is copied into a read-only SecureString for this call.
                bool ok = binFile.SendRecBinFile(bin, node.IpAddress, recModelID, node.FtpPort, node.UserName, ToSecureString(node.Password));
                // On success the node keeps the result SaveEquipment gave it; only a failure
                // overwrites it with "NG".
                if (!ok)
                {
                    errorCount++;
                    node.Result = "NG";
                    node.ErrorColor = true;
                }
            }
            return errorCount;
        }

        /// <summary>
        /// Copies the text one character at a time, and null becomes an empty SecureString;
        /// MakeReadOnly stops later appends to the instance.
        /// </summary>
        private static SecureString ToSecureString(string text)
        {
            SecureString secure = new SecureString();
            foreach (char c in text ?? string.Empty)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        private void Refresh()
        {
            // Setting ItemsSource to null and then back to the list forces the grid to re-read
            // node properties that were changed in place.
            ResultDataGrid.ItemsSource = null;
            ResultDataGrid.ItemsSource = _treeInfoList;
        }

        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only calls the delegate; the device list stays in place for a later visit.
            DelegateBack?.Invoke();
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // An exception from saving is logged with its full text, and the grid is refreshed
            // either way so partial results on earlier nodes still show.
            try
            {
                SaveEquipment();
            }
            catch (Exception ex)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.ERROR, "ex=" + ex);
            }
            Refresh();
        }

        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sending happens only when every save succeeded; otherwise nothing is sent and
                // the failed nodes keep their error shown.
                if (SaveEquipment() == 0)
                {
                    SendRecorderSetting();
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.ERROR, "ex=" + ex);
            }
            Refresh();
        }

        private void CompleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // Completion does not save or send by itself; it only calls the finish delegate given
            // to SetEquipmentInfo.
            _delegateFinish?.Invoke();
        }
    }
}
