/*
 * Hosts the device management setup screen: a tab whose content is one reused
 * SetupSettingInnerAddDevice page, plus an expired-certificate tab with an operations combo box
 * outside North America. Outside North America the constructor fills the combo with a single row
 * and subscribes to the page's SSL notification, so that tab is enabled only while SSL is on.
 * OnRender attaches the combo's selection handler, and picking the row with value 0 asks the page
 * to show certificate expiration dates. SetRegisteredDevice forwards the registration-complete
 * step to the same page, and each size change recomputes the add-device tab width from cached
 * widths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents.SettingContent;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    public partial class DeviceMngSetupSetting : Grid
    {
        /// <summary>
        /// Owner window handed to the add-device page when registration completes.
        /// </summary>
        private Window _window;
        private FinishEquipmentSetting _delegateBackEquipmentSetting;
        private FinishEquipmentSetting _delegateFinishedEquipmentSetting;
        /// <summary>
        /// Created once per instance and reused as the tab content, so GoToDeviceDetection restores
        /// the same page with its state intact.
        /// </summary>
        private readonly SetupSettingInnerAddDevice _setupSettingInnerAddDevice = new SetupSettingInnerAddDevice();
        private double _titleWidth;
        /// <summary>
        /// Holds the pixel width of the ExpirationDate tab, not a date; both widths stay 0.0 until
        /// the first size change after layout.
        /// </summary>
        private double _expirationDate;
        private static readonly string CBO_ITEM_EXPIRATION_DATE = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0042;
        public DeviceMngSetupSetting(Window window, FinishEquipmentSetting delegateBackEquipmentSetting, FinishEquipmentSetting delegateFinishEquipmentSetting)
        {
            this.InitializeComponent();

            //北米の時は、期限切れ証明書タブを非表示にする
            if (ConstantManager.Foreign == ConstantManager.ForeignType.NORTH)
            {
                ExpirationDate.Visibility = Visibility.Hidden;
            }
            else
            {
                DataTable cboDTLList = new DataTable();
                cboDTLList.Columns.Add("Text", typeof(string));
                cboDTLList.Columns.Add("Value", typeof(int));
                // Value 0 is what cboVariousOperation_ItemSelected compares against, as the string
                // "0".
                cboDTLList.Rows.Add(CBO_ITEM_EXPIRATION_DATE, 0);

                this.cboVariousOperation.DisplayMemberPath = "Text";
                this.cboVariousOperation.SelectedValuePath = "Value";
                this.cboVariousOperation.ItemsSource = cboDTLList.DefaultView;
                this.cboVariousOperation.SelectedValue = 0;
                // The subscription exists only when the certificate tab is shown, so outside this
                // branch SslNotificationEvent is never called.
                this._setupSettingInnerAddDevice.SslNotification += this.SslNotificationEvent;
            }

            this._window = window;
            this._delegateBackEquipmentSetting = delegateBackEquipmentSetting;
            this._delegateFinishedEquipmentSetting = delegateFinishEquipmentSetting;
            // The back delegate is given to the page before the page becomes tab content.
            this._setupSettingInnerAddDevice.DelegateBackEquipmentSetting = this._delegateBackEquipmentSetting;
            this.AddDevices.Content = this._setupSettingInnerAddDevice;
        }

        /// <summary>
        /// OnRender can run many times, so the handler is removed before it is added again, which
        /// keeps exactly one subscription.
        /// </summary>
        protected override void OnRender(System.Windows.Media.DrawingContext cont)
        {
            //北米以外の時は、期限切れ証明書操作のコンボボックスを扱う
            if (ConstantManager.Foreign != ConstantManager.ForeignType.NORTH)
            {
                this.cboVariousOperation.ItemSelected -= this.cboVariousOperation_ItemSelected;
                this.cboVariousOperation.ItemSelected += this.cboVariousOperation_ItemSelected;
            }
        }

        /// <summary>
        /// SSLが有効か無効かを判定する。
        /// </summary>
        /// <param name="ssl">SSLの状態</param> 
        private void SslNotificationEvent(bool ssl)
        {
            // Both properties are set so the tab neither takes clicks nor looks enabled while SSL
            // is off.
            this.ExpirationDate.IsHitTestVisible = ssl;
            this.ExpirationDate.IsEnabled = ssl;
        }

        /// <summary>
        /// 期限切れ証明書操作のコンボボックスが自動機器追加タブで選択されたときの処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param> 
        private void cboVariousOperation_ItemSelected(object sender, RoutedEventArgs e)
        {
            // The int 0 stored in the DataTable converts to "0", so this matches the only row.
            if (this.cboVariousOperation.SelectedValue.ToString() == "0") //本体-コンボボックスの値が"期限切れ証明書"だったら
            {
                this._setupSettingInnerAddDevice?.DisplayCertificateExpirationDate();
            }
        }

        private void TabControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Both widths are re-read while either is still zero, which covers calls before
                // layout, and are cached once both are nonzero.
                if (this._titleWidth == 0.0 || this._expirationDate == 0.0)
                {
                    this._titleWidth = this.Title.ActualWidth;
                    this._expirationDate = this.ExpirationDate.ActualWidth;
                }

                // For example, ActualWidth 900, title 120 and certificate tab 150 give 900 − 120 −
                // 150 − 5 = 625.
                this.AddDevices.Width = this.ActualWidth - this._titleWidth - this._expirationDate - 5;
            }
            catch (Exception e1)
            {
                // Any layout exception is logged and swallowed, so the tab keeps its previous
                // width.
                APLog.PrintEx("Setting", APLog.LogLevel.ERROR, "Exception ex = " + e1.ToString());
            }

        }

        /// <summary>
        /// インタフェース定義設計書6.1.7
        /// 機器管理  の 機器登録完了
        /// </summary>
        public void SetRegisteredDevice()
        {
            // The reboot flag is cleared before the page handles registration.
            this._setupSettingInnerAddDevice.NeedChildReboot = false;
            this._setupSettingInnerAddDevice.SetRegisteredDevice(this._window);
        }

        /// <summary>
        /// デバイス設定 カメラ編集に遷移する
        /// </summary>
        private void GoToCameraRegister(List<EquipmentSettingDataModel> eqModeList, List<EquipmentSettingDataModel> eqAllList)
        {
        }

        /// <summary>
        /// カメラ編集から戻る
        /// </summary>
        private void BackToCameraRegister()
        {
        }

        /// <summary>
        /// デバイス探索と同じ
        /// </summary>
        private void GoToDeviceDetection()
        {
            // The tab is selected and the same page instance is put back as its content.
            AddDevices.IsSelected = true;
            AddDevices.Content = _setupSettingInnerAddDevice;
        }

        private void GoToSetUpRecording(List<AdvancedSettingTreeNodeViewModel> treeInfoList, Dictionary<string, RecorderBinModel> binInfo, List<AdvancedSettingTreeNodeViewModel> eqList)
        {
        }

        private void GoToSendConfig(List<AdvancedSettingTreeNodeViewModel> registEquipmentList, Dictionary<string, RecorderBinModel> binInfo)
        {
        }

        private void BackToStep3()
        {
        }
    }
}
