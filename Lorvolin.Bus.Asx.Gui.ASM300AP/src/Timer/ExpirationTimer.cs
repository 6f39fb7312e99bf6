/*
 * Checks licence state on a ten-minute WPF dispatcher timer once it is started, for the window it
 * belongs to. ExpirationStart records the last reminder time and a reminder interval in the shared
 * content data, then enables the timer, and ExpirationStop disables it. Each tick pauses the
 * timer, may show a reminder dialog through the master window, then checks the main registration
 * and selected option registrations. If any check fails it shows a warning, sets the closing flag
 * and closes the master window; otherwise it re-enables itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Timer
{
    public class ExpirationTimer : System.Windows.Threading.DispatcherTimer
    {
        /// <summary>
        /// Shared with other code; this class reads and writes its reminder time, reminder
        /// interval, last processed time and closing flag.
        /// </summary>
        private OperationContentData _contentData = null;
        MasterWindow _masterWindow = null;

        /// <summary>
        /// A DispatcherTimer starts out disabled, so no tick runs until ExpirationStart is called.
        /// </summary>
        public ExpirationTimer(MasterWindow masterWindow, OperationContentData operationContentData)
        {
            _masterWindow = masterWindow;
            _contentData = operationContentData;

            Tick += new EventHandler(tmrExpiration_Tick);
        }

        /// <summary>
        /// Expirationタイマ開始
        /// </summary>
        /// <param name="dispLicenceRegistMessageTime"></param>
        public void ExpirationStart(DateTime dispLicenceRegistMessageTime)
        {
            APLog.Print("ExpirationTimer", APLog.LogLevel.Debug, "ExpirationStart");

            _contentData._dispLicenceRegistMessageTime = dispLicenceRegistMessageTime;

            // The interval is in hours and is accepted only from 1 to 24; for example a setting of
            // 0 or 25 falls back to 1.
            int set_dispLicenceRegistMessageInterval = ConstantManager.Instance.GetAsInt("DispLicenceRegistMessageTime");
            // 値設定が正常の場合
            if ((set_dispLicenceRegistMessageInterval > 0) &&
                (set_dispLicenceRegistMessageInterval < 25))
            {
                _contentData._dispLicenceRegistMessageInterval = set_dispLicenceRegistMessageInterval;
            }
            else
            {
                _contentData._dispLicenceRegistMessageInterval = 1;
            }

            // 10分おき
            this.Interval = new System.TimeSpan(0, 10, 0);
            // The first tick arrives ten minutes after this, not immediately.
            this.IsEnabled = true;
        }
        /// <summary>
        /// Expirationタイマ停止
        /// </summary>
        public void ExpirationStop()
        {
            APLog.Print("ExpirationTimer", APLog.LogLevel.Debug, "ExpirationStop()");
            this.IsEnabled = false;
        }

        private void tmrExpiration_Tick(object sender, System.EventArgs e)
        {
            APLog.Print("MainForm", APLog.LogLevel.Debug, "tmrExpiration_Tick() Start");

            //処理多重起動防止
            try
            {
                // Pausing first keeps another tick from starting while a modal dialog from this
                // handler is open; the timer is turned back on at the end only when nothing has
                // expired.
                IsEnabled = false;

                if (ConstantManager.Edition == ConstantManager.EditionType.Commercial)
                {
                    // 使用期限切れメッセージ表示
                    // 設定ファイルにDispLicenceRegistMessageEnableがないor1の場合
                    if (!ConstantManager.Instance.CheckKey("DispLicenceRegistMessageEnable") ||
                        ConstantManager.Instance.GetAsInt("DispLicenceRegistMessageEnable") == 1)
                    {
                        // For example, a last reminder at 09:00 with interval 3 and a tick at
                        // 12:10 gives 3.17 hours, so the dialog is shown; a negative span, where
                        // the clock reads earlier than the stored time, also shows it.
                        TimeSpan sp = DateTime.Now - _contentData._dispLicenceRegistMessageTime;

                        if (sp.TotalHours >= _contentData._dispLicenceRegistMessageInterval ||
                            sp.TotalHours < 0)
                        {
                            // DateTime→AsDateTime変換
                            AsDateTime asTime = new AsDateTime(DateTime.Now);

                            _masterWindow.AlarmEventControl.ShowExpirationDialog();
                            // Resetting the time starts the interval count again from this
                            // reminder.
                            _contentData._dispLicenceRegistMessageTime = DateTime.Now;
                        }
                    }
                }

                // Collects the result of the main and option checks; a single failure is enough to
                // close the window.
                bool isExpiration = false;

                RegistKeyInfoMain info = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;

                #region Main 期限チェック

                if (ConstantManager.Edition == ConstantManager.EditionType.Commercial)
                {
                    int remainDay = 0;
                    // An entry counts as expired when its period check fails, when now is before
                    // StartDate, or when now is earlier than the time stored at the previous tick.
                    if (!LicenceKeyManage.Instance.CheckRegistKeyPeriod(info.RegistrationDate, ref remainDay))
                    {
                        isExpiration = true;
                    }
                    else if (DateTime.Now < LicenceKeyManage.Instance.StartDate)
                    {
                        isExpiration = true;
                    }
                    else if (DateTime.Now < _contentData._expiredProcessingTime)
                    {
                        isExpiration = true;
                    }
                }

                #endregion Main 期限チェック

                #region Option 期限チェック

                List<RegistKeyInfoOption> orgRegList = LicenceKeyManage.Instance.RegistKeyInfoOption;

                // Only entries whose Function is in ConstantManager.OptionList and whose Category
                // is 2 are checked; all others are skipped.
                for (int i = 0; i < orgRegList.Count; ++i)
                {
                    if (!ConstantManager.OptionList.Contains((LicenceKeyManage.OptionFunction)orgRegList[i].Function)
                        || orgRegList[i].Category != 2)
                    {
                        continue;
                    }

                    int optRemainDay = 0;
                    if (!LicenceKeyManage.Instance.CheckRegistKeyPeriod(orgRegList[i].RegistrationDate, ref optRemainDay))
                    {
                        isExpiration = true;
                        // ライセンス期間が切れた場合Liveモニタの設定を強制的に最大にする
                        if (orgRegList[i].Function == 2)
                        {
                            ASDBRemoteObjectWrapper.LiveMonitorMaxCompensation();
                        }
                    }
                    else if (DateTime.Now < LicenceKeyManage.Instance.StartDate)
                    {
                        isExpiration = true;
                    }
                    else if (DateTime.Now < _contentData._expiredProcessingTime)
                    {
                        isExpiration = true;
                    }
                }

                #endregion Option 期限チェック

                // Stored after both checks so the next tick compares against this tick's time; it
                // is stored even when something expired.
                _contentData._expiredProcessingTime = DateTime.Now;

                if (isExpiration)
                {
                    System.Windows.MessageBox.Show(MainAPResource.TIM_MSG_TEXT_DEMO_EXPIRED_ERROR1 + "\r\n" +
                                                   MainAPResource.TIM_MSG_TEXT_DEMO_EXPIRED_ERROR2 + "\r\n" +
                                                   MainAPResource.TIM_MSG_TEXT_DEMO_EXPIRED_ERROR3, MainAPResource.TIM_MSG_CAPTION_DEMO_EXPIRED, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                    // The flag is set before Close so it is already in the content data while the
                    // window is closing.
                    _contentData._frmClosingFlg = true;
                    this._masterWindow.Close();

                }
                else
                {
                    // Re-enabling restarts the ten-minute count from now.
                    IsEnabled = true;
                }
            }
            catch
            {
                throw;
            }
            // Reached only when no exception was thrown, including after the window has been
            // closed.
            APLog.Print("MainForm", APLog.LogLevel.Debug, "tmrExpiration_Tick() End");

        }
    }
}
