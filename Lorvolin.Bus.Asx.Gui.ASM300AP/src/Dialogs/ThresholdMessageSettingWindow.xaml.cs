/*
 * A window for editing two messages for each HDD SMART item. The constructor builds one grid row
 * per ID/name pair from HDDSmartInfoXmlManager and overlays the messages stored in the database,
 * matched by ID. Save, under the shared database semaphore, writes every row that has at least one
 * message, runs HDDSmartInfoServiceControl, shows a completion message, raises a Maintenance
 * settings-changed notification and sets MasterWindow._dbUnsyncFlg. The window closes only after
 * the semaphore has been released.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Interop;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 閾値メッセージ設定ウィンドウ
    /// </summary>
    public partial class ThresholdMessageSettingWindow : MetroWindow
    {
        /// <summary>
        /// 閾値メッセージ設定ウィンドウ
        /// </summary>
        /// <param name="owner">オーナーウィンドウ</param>
        public ThresholdMessageSettingWindow(Window owner)
        {
            this.InitializeComponent();
            // The owner must be non-null, since its DataContext is read on the next line.
            this.Owner = owner;

            this.DataContext = owner.DataContext;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The XAML size is scaled by the owner's view model, e.g. Height 300 with ScaleY 2
            // becomes 600; without an AsmWindowViewModel the design size is kept.
            var windowViewModel = owner.DataContext as AsmWindowViewModel;
            if (windowViewModel != null)
            {
                Width = Width * windowViewModel.ScaleX;
                Height = Height * windowViewModel.ScaleY;
            }
            // Setting the rows here means both the XML item list and the database are read while
            // the window is being constructed.
            this.dataGridThresholdMsg.ItemsSource = this.CreateThreshoidMessageDataList();            
        }

        /// <summary>
        /// ロード時にソフトウェアレンダリングへ切り替える
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void ThresholdMessageSettingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Switching to software rendering has to wait for Loaded, because the window's
            // HwndSource exists only once it has a handle.
            Window window = sender as Window;
            if (window != null)
            {
                HwndSource hwndSource = PresentationSource.FromVisual(window) as HwndSource;
                HwndTarget hwndTarget = hwndSource.CompositionTarget;

                if (hwndTarget.RenderMode != RenderMode.SoftwareOnly)
                {
                    hwndTarget.RenderMode = RenderMode.SoftwareOnly;
                }
            }
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // The same semaphore guards the other settings screens' database writes; it is
            // released in finally even if saving throws.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            try
            {
                //DataGrid内で、入力のあったデータを抽出
                List<HDDThresholdMessageSettingModel> modelList = new List<HDDThresholdMessageSettingModel>();
                // The row models the grid displays are read back directly, with no separate copy.
                foreach (var item in this.dataGridThresholdMsg.ItemsSource)
                {
                    HDDThresholdMessageSettingModel model = item as HDDThresholdMessageSettingModel;
                    if (model != null)
                    {
                        // A row is kept if either message is non-empty, e.g. Message1 "x" with
                        // Message2 "" is saved, but a row with both empty or null is left out of
                        // the list.
                        if (!string.IsNullOrEmpty(model.ThresholdMessage1) || !string.IsNullOrEmpty(model.ThresholdMessage2))
                        {
                            modelList.Add(model);
                        }
                    }
                }

                //メッセージ文言をデータベースに保存。
                ASDBRemoteObjectWrapper.SetHDDThresholdMessageSetting(modelList);

                //万一、サービスが起動していない場合を考えて処理する。
                using (HDDSmartInfoServiceControl hDDSmartInfoServiceControl = new HDDSmartInfoServiceControl(this))
                {
                    // The using block disposes the control as soon as Execution returns.
                    hDDSmartInfoServiceControl.Execution();
                }
                ASMMessageBox messageBox;

                //保存完了メッセージを表示
                messageBox = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006, SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, this, false);
                // ShowDialog blocks until the user dismisses the message, and the semaphore stays
                // held during that time.
                messageBox.ShowDialog();
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Maintenance);
                MasterWindow._dbUnsyncFlg = true;
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
            // Runs after the finally block, so the window closes only after the semaphore is
            // released; if anything in the try throws, this line is not reached and the window
            // stays open.
            this.Close();
        }

        /// <summary>
        /// 閾値メッセージのデータリストを構築
        /// </summary>
        /// <returns>閾値メッセージのデータリスト</returns>
        private ObservableCollection<HDDThresholdMessageSettingModel> CreateThreshoidMessageDataList()
        {
            // Every item from the XML list gets a row with empty messages, so items that have
            // nothing stored still appear in the grid.
            ObservableCollection<HDDThresholdMessageSettingModel> modelList = new ObservableCollection<HDDThresholdMessageSettingModel>();

            //データグリッドを構築
            foreach (KeyValuePair<int, string> item in Lorvolin.Bus.Asx.FW.Common.HDDSmartInfoXmlManager.Instance.IdItemNameList)
            {
                HDDThresholdMessageSettingModel model = new HDDThresholdMessageSettingModel()
                {
                    ID = item.Key,
                    ItemName = item.Value,
                    ThresholdMessage1 = string.Empty,
                    ThresholdMessage2 = string.Empty
                };
                modelList.Add(model);
            }

            //データベースから登録値を取得。
            List<HDDThresholdMessageSettingModel> fromDbModelList;
            // Stored messages are read through an out parameter; a null or empty result leaves all
            // rows empty.
            ASDBRemoteObjectWrapper.GetHDDThresholdMessageSetting(out fromDbModelList);

            //データベースから値を取得できた場合。
            if (null != fromDbModelList && fromDbModelList.Count > 0)
            {
                //DataGridの値を、データベースから取得した値で上書き
                foreach (var fromDbModel in modelList)
                {
                    // Each row takes the first database entry with the same ID. Entries whose ID
                    // is not in the XML list are ignored, e.g. XML IDs {1,2} and stored IDs {2,9}
                    // fill row 2 only.
                    foreach (var item in fromDbModelList)
                    {
                        if (fromDbModel.ID == item.ID)
                        {
                            fromDbModel.ThresholdMessage1 = item.ThresholdMessage1;
                            fromDbModel.ThresholdMessage2 = item.ThresholdMessage2;
                            break;
                        }
                    }
                }
            }
            // Rows keep the XML list's order, whatever order the database returned.
            return modelList;
        }
    }
}
