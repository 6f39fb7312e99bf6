/*
 * Saves and restores the database through the service manager. Save asks the service to save,
 * polls its progress until it reaches 50 without error, and then writes the file locally. Load
 * only passes the chosen file and the lineup value to the service. Errors are logged and not shown
 * to the user.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Threading;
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
        /// <summary>
        /// Nothing in this class sets it, so SettingUpdateCheck returns false.
        /// </summary>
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
            // ShowDialog returns a nullable bool, so both a cancel (false) and null end the
            // handler.
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            try
            {
                // サービスがレジストリ設定をDBへ格納した後(進捗50)、DBをファイルへ書き出す
                DateTime start = DateTime.Now;
                // The start time is taken before this request and passed to the status polling.
                int ret = SMRemoteObjectWrapper.SaveDBData(dialog.FileName);
                APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SaveDBData ret=" + ret);
                // A nonzero reply, or a wait that fails or times out, stops the save before the
                // local write.
                if (ret != 0 || WaitServiceProgress(start, 50) != 0)
                {
                    return;
                }
                DatabaseMaintenance maintenance = new DatabaseMaintenance();
                maintenance.SetSaveFilePath(dialog.FileName);
                maintenance.SaveDBDataLocal();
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
                // EXE判別区分はラインナップの値(DatabaseMaintenanceと同じ)
                int ret = SMRemoteObjectWrapper.LoadDBData(dialog.FileName, Convert.ToInt32(ConstantManager.Lineup).ToString());
                APLog.PrintEx("ASM300", APLog.LogLevel.Info, "LoadDBData ret=" + ret);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
            }
        }

        /// <summary>
        /// サービスの進捗が指定値に達するまで待つ(最大60秒)
        /// </summary>
        /// <returns>サービスの処理結果(時間切れは-1)</returns>
        private static int WaitServiceProgress(DateTime start, int end)
        {
            int percent = 0;
            int result = 0;
            List<string> errors = null;
            bool message = false;
            // Polls at most 600 times, 100 ms apart, which is about 60 seconds. The loop stops
            // once percent reaches end or the service reports a nonzero result. Each poll's
            // returned time feeds the next poll, and errors and message are not used.
            for (int i = 0; i < 600 && percent < end && result == 0; i++)
            {
                start = SMRemoteObjectWrapper.InquiryStatusChangeRequest(start, ref percent, ref result, ref errors, ref message);
                Thread.Sleep(100);
            }
            // Example: if progress reaches 50 with result 0 on the 30th poll, 0 is returned. If
            // progress is still 40 with result 0 after 600 polls, -1 is returned. Any nonzero
            // result is returned as it is.
            return percent < end && result == 0 ? -1 : result;
        }
    }
}
