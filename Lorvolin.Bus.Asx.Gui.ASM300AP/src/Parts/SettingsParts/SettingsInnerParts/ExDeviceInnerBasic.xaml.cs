/*
 * Loads the external-device connection settings (enabled flag, IP address, port, device type) into
 * this WPF control's fields on construction and writes them back through ASDBRemoteObjectWrapper
 * when the save button is clicked. The constructor fills the controls via InitializeSetting, then
 * disables saving for users whose AdminFlag is 0. The click handler checks that permission again,
 * validates address and port with CheckCommunicationBasicInfo, and copies the control values into
 * the same _ExDeviceInfo object it loaded before storing it. Its database work is serialized by
 * the shared NotifySettingsAssistant semaphore, and a completed save sets
 * MasterWindow._dbUnsyncFlg.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ExDeviceInnerBasic.xaml の相互作用ロジック
    /// </summary>
    public partial class ExDeviceInnerBasic : UserControl
    {
        /// <summary>
        /// Filled by InitializeSetting and reused by SaveBtn_Click, which overwrites only the four
        /// shown fields, so any other fields keep their loaded values when saved.
        /// </summary>
        private ExDeviceSetting _ExDeviceInfo;

        public ExDeviceInnerBasic()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it writes to the named controls created
            // there.
            InitializeSetting();
            
            //*****************************************
            // ユーザ権限取得
            //*****************************************
            UserDataModel user = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq,ref user);
            
            // 一般ユーザの場合、[ 登録 ]ボタンを押下できない
            if (user.AdminFlag == 0)
            {
                SaveBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// [登録]ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Holding the shared semaphore keeps this save's database calls from overlapping other
            // holders; the finally block releases it on every path, including the early returns.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                //*****************************************
                // ユーザ権限取得
                //*****************************************
                UserDataModel user = null;
                // Permission is read again at click time instead of relying on the button having
                // been disabled in the constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(
                    PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);

                // 一般ユーザの場合、[ 登録 ]ボタンを押下できない
                if (user.AdminFlag == 0)
                {
                    MessageBoxResult ret = MessageBox.Show(
                        Properties.Resources.COMMON_0008,
                        Properties.Resources.COMMON_0006,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);

                    return;
                }

                //通信基本情報のチェック
                if (!CheckCommunicationBasicInfo())
                {
                    // Nothing is saved when validation fails; the failing text boxes have already
                    // been painted red by the check.
                    MessageBox.Show(Properties.Resources.TAB_SET_0002_0005_001, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                //通信基本情報の収集

                //外部機器連携機能
                if (ExDeviceControlTgl.IsChecked == true)
                {
                    _ExDeviceInfo.ExDeviceUsed = true;
                }
                else
                {
                    _ExDeviceInfo.ExDeviceUsed = false;
                }

                //IP Address
                _ExDeviceInfo.IPAddress = ExDeviceAdrressTxt.Text;
                //ポート番号
                if (ExDevicePortNoTxt.Text == string.Empty)
                {
                    // An empty port box is stored as 0, and InitializeSetting turns 0 back into an
                    // empty box.
                    _ExDeviceInfo.PortNo = 0;
                }
                else
                {
                    _ExDeviceInfo.PortNo = Convert.ToInt32(ExDevicePortNoTxt.Text);
                }
                
                //外部機器タイプ
                _ExDeviceInfo.ExDeviceType = ExDeviceInfoManager.Instance.GetAsExDeviceType(ExDeviceTypeCmb.SelectedItem.ToString());

                //通信基本情報の設定
                ASDBRemoteObjectWrapper.SetExDeviceSetting(_ExDeviceInfo);

                //変更フラグON
                MasterWindow._dbUnsyncFlg = true;
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 設定情報初期化
        /// </summary>
        private void InitializeSetting()
        {
            ASDBRemoteObjectWrapper.GetExDeviceSetting(ref _ExDeviceInfo);

            //外部機器連携
            if (_ExDeviceInfo.ExDeviceUsed == true)
            {
                ExDeviceControlTgl.IsChecked = true;
            }
            else
            {
                ExDeviceControlTgl.IsChecked = false;
            }

            //IP Address
            ExDeviceAdrressTxt.Text = _ExDeviceInfo.IPAddress;
            //ポート番号
            ExDevicePortNoTxt.Text = _ExDeviceInfo.PortNo > 0 ? _ExDeviceInfo.PortNo.ToString() : string.Empty;

            //外部機器タイプ
            foreach (var setting in ExDeviceInfoManager.Instance.ExDeviceInfoList)
            {
                // The combo box holds plain catalog-name strings in ExDeviceInfoList order, so
                // SelectedItem.ToString() on save yields a name that GetAsExDeviceType maps back
                // to a type.
                ExDeviceTypeCmb.Items.Add(setting.Value.CatalogName);
            }
            // Selection is matched by string equality with one of the names added above.
            ExDeviceTypeCmb.SelectedItem = ExDeviceInfoManager.Instance.GetAsExDeviceInfo(_ExDeviceInfo.ExDeviceType).CatalogName;
        }

        /// <summary>
        /// 通信基本情報のチェック
        /// </summary>
        private bool CheckCommunicationBasicInfo()
        {
            // Starts true and turns false when any checked field fails; both fields are always
            // checked, so both can be marked red at once, and empty fields count as valid.
            bool r = true;

            // IP Address
            CheckAddress addressParam = new CheckAddress(ExDeviceAdrressTxt.Text, 1, 255);

            if (ExDeviceAdrressTxt.Text != string.Empty)
            {
                string removedStr = null;

                // When eliminateZero returns true, the box text is replaced with removedStr before
                // CheckInputData runs; addressParam was built from the text as it was before this
                // replacement.
                if (addressParam.eliminateZero(ref removedStr))
                {
                    ExDeviceAdrressTxt.Text = removedStr;
                }

                if (!addressParam.CheckInputData())
                {
                    r = false;
                    ExDeviceAdrressTxt.Background = System.Windows.Media.Brushes.Red;
                }
                else
                {
                    // The background is reset only if it is currently red, so a valid entry clears
                    // the mark left by an earlier failed save.
                    if (ExDeviceAdrressTxt.Background.Equals(System.Windows.Media.Brushes.Red))
                    {
                        ExDeviceAdrressTxt.Background = SystemColors.WindowBrush;
                    }
                }
            }

            //ポート番号
            CheckEquipmentHttpPortNo httpParam = new CheckEquipmentHttpPortNo(ExDevicePortNoTxt.Text, 1, 5);

            if (ExDevicePortNoTxt.Text != string.Empty)
            {
                if (!httpParam.CheckInputData())
                {
                    r = false;
                    ExDevicePortNoTxt.Background = System.Windows.Media.Brushes.Red;
                }
                else
                {
                    if (ExDevicePortNoTxt.Background.Equals(System.Windows.Media.Brushes.Red))
                    {
                        ExDevicePortNoTxt.Background = SystemColors.WindowBrush;
                    }
                }
            }

            // Returns false when at least one non-empty field was rejected.
            return r;
        }
    }
}
