using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// MaintenanceInnerSaveLord.xaml の相互作用ロジック
    /// データベースの保存と復元(ASMServicesManager に依頼する)
    /// </summary>
    public partial class MaintenanceInnerSaveLord : Grid
    {
        private bool bInitValue = false;

        public MaintenanceInnerSaveLord()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 更新未保存チェック
        /// </summary>
        public bool SettingUpdateCheck()
        {
            return bInitValue;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            try
            {
                int ret = SMRemoteObjectWrapper.SaveDBData(dialog.FileName);
                APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SaveDBData ret=" + ret);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
            }
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            try
            {
                // 実行区分 0:通常
                int ret = SMRemoteObjectWrapper.LoadDBData(dialog.FileName, "0");
                APLog.PrintEx("ASM300", APLog.LogLevel.Info, "LoadDBData ret=" + ret);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
            }
        }
    }
}
