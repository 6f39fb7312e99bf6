/*
 * Shows a channel's PC MOR settings beside the device name in a dialog. The constructor copies the
 * given list into PCMORInfoList and binds that copy to the list view, and the caller reads
 * PCMORInfoList once ShowDialog returns true.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.Collections.Generic;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 録画設定のMOR設定(チャンネルのPC MOR設定一覧)
    /// </summary>
    public partial class MORSettingWindow : MetroWindow
    {
        /// <summary>
        /// PC MOR設定(OK で確定)
        /// </summary>
        public List<PCMORSettingModel> PCMORInfoList { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="info">チャンネルのPC MOR設定</param>
        /// <param name="equipmentType">機器種別(Recorder/Camera/Encoder)</param>
        /// <param name="channelId">チャンネル</param>
        /// <param name="catalogName">機種名</param>
        /// <param name="camera">機器への接続</param>
        /// <param name="deviceName">機器名</param>
        public MORSettingWindow(List<PCMORSettingModel> info, string equipmentType, int channelId, string catalogName, HttpConnection camera, string deviceName)
        {
            InitializeComponent();
            // The copy is shallow: adding or removing entries leaves the caller's list alone, but
            // both lists hold the same setting objects.
            PCMORInfoList = new List<PCMORSettingModel>(info);
            txtDeviceName.Text = deviceName;
            // Binds the copied list, so the list on screen is the one that PCMORInfoList exposes.
            lstMorInfo.ItemsSource = PCMORInfoList;
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // In WPF, setting DialogResult closes the window and makes ShowDialog return true.
            DialogResult = true;
        }
    }
}
