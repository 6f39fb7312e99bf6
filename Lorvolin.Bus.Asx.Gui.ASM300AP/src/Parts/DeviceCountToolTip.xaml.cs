/*
 * Fills a tooltip with how many devices of each type are registered and how many are allowed,
 * recomputing everything each time it opens. The maximums start from configured constants and are
 * then passed by reference to the licence manager, so its adjustments overwrite them. The
 * equipment list is fetched from the database once per opening and counted by type. On the
 * AS200Lite edition the maximums are replaced with fixed values, and cameras attached to the
 * recorder are added to the camera count. On the as290 lineup the microphone maximum field is
 * hidden.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// DeviceCountToolTip.xaml の相互作用ロジック
    /// </summary>
    public partial class DeviceCountToolTip : ToolTip
    {
        public DeviceCountToolTip()
        {
            // Must run before MicMaxCount is touched, since it creates the named elements.
            this.InitializeComponent();
            // AS290の場合はマイクを表示しない
            if (ConstantManager.Lineup == ConstantManager.LineupType.as290)
            {
                // Only the maximum field is collapsed; MicCount is still filled in when the
                // tooltip opens.
                this.MicMaxCount.Visibility = Visibility.Collapsed;
            }
        }
        
        /// <summary>
        /// Runs on every opening, so the numbers follow the current database contents rather than
        /// those at construction.
        /// </summary>
        private void ToolTip_Opened(object sender, RoutedEventArgs e)
        {
            int recorderMaxCount = ConstantManager.Instance.GetAsInt("MaxRecorder");
            int cameraMaxCount = ConstantManager.Instance.GetAsInt("MaxIndependenceCamera");
            int encoderMaxCount = ConstantManager.Instance.GetAsInt("MaxIndependenceEncoder");
            int networkMicMaxCount = ConstantManager.Instance.GetAsInt("MaxIndependenceNetworkMic");

            // All four values are ref arguments, so this call may replace any of the configured
            // maximums.
            LicenceKeyManage.Instance.GetOptionInfoCountFromRegistKeyInfoOptionList(ref recorderMaxCount, ref cameraMaxCount, ref encoderMaxCount, ref networkMicMaxCount);

            Collection<EquipmentModel> equipmentModelList = null;
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref equipmentModelList);
            // カメラ数(AS200ではエンコーダは含まない)
            int cameraCount = equipmentModelList.Where(data => data.EquipmentType == (int)DBEquipmentType.Camera).Count();
            // エディションがAS200Liteの時
            if (ConstantManager.Edition == ConstantManager.EditionType.AS200Lite)
            {
                // カメラ最大数4でレコーダが含まれていないので1レコーダ含んで、最大数を計算する。
                recorderMaxCount = 1;
                cameraMaxCount = 4 * 4;
                encoderMaxCount = 4;
                networkMicMaxCount = 4 * 4;

                // レコーダへ接続しているカメラ数を取得(AS200ではレコーダ1個）
                int connectCameraCount = equipmentModelList.Where(data => data.EquipmentType == (int)DBEquipmentType.Recorder)
                                                        .Select(data => data.CameraList.Count).DefaultIfEmpty(0).First();
                // カメラ数を加算
                cameraCount += connectCameraCount;
            }

            // With AS200Lite, 2 standalone cameras plus a recorder holding 3 cameras shows 5.
            // Without a recorder, DefaultIfEmpty adds 0, and only the first recorder's cameras are
            // counted.
            CameraCount.Text = cameraCount.ToString();
            // カメラ最大数
            CameraMaxCount.Text = cameraMaxCount.ToString();
            // レコーダ数
            RecorderCount.Text = equipmentModelList.Where(data => data.EquipmentType == (int)DBEquipmentType.Recorder).Count().ToString();
            // レコーダ最大数
            RecorderMaxCount.Text = recorderMaxCount.ToString();
            // エンコーダ数
            EncoderCount.Text = equipmentModelList.Where(data => data.EquipmentType == (int)DBEquipmentType.Encoder).Count().ToString();
            // エンコーダ最大数
            EncoderMaxCount.Text = encoderMaxCount.ToString();
            // マイク数
            MicCount.Text = equipmentModelList.Where(data => data.EquipmentType == (int)DBEquipmentType.NetworkMic).Count().ToString();
            // マイク最大数
            MicMaxCount.Text = networkMicMaxCount.ToString();
        }

    }
}
