/*
 * Turns clicks on the status bar's ALM and ERR buttons into reset requests for the selected area,
 * sent to the live monitoring process through LiveIPAssist.WcfCtl. Each click first writes an
 * operation log entry with the shared OperationContentData and then sends the reset. Because of
 * that order, the log entry is written even when no WCF control is available. The alarm path is
 * public so a controller operation can trigger it as well.
 */
using System;
using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ステータスバー（レコーダー状態表示）のコントロールクラス
    /// 点灯中の ALM / ERR 表示をクリックすると、選択中エリアのアラーム / エラーを解除する。
    /// </summary>
    public class StatusbarCntrol
    {
        #region メンバ変数

        /// <summary>所属する運用画面</summary>
        private OperationContent _owner;

        /// <summary>運用画面の共通データ</summary>
        private OperationContentData _G;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">所属する運用画面</param>
        /// <param name="commonData">運用画面の共通データ</param>
        public StatusbarCntrol(OperationContent owner, OperationContentData commonData)
        {
            _owner = owner;
            _G = commonData;
            // The handlers stay attached for the life of the buttons; nothing in this class
            // removes them.
            _owner.AlarmButton.Click += AlarmButton_Click;
            _owner.ErrButton.Click += ErrButton_Click;
        }

        #endregion

        #region イベント

        /// <summary>
        /// ALM 表示クリック
        /// </summary>
        private void AlarmButton_Click(object sender, RoutedEventArgs e)
        {
            AlarmButton_Click_Sub(sender, e, false);
        }

        /// <summary>
        /// アラーム解除（選択中エリアのレコーダーのアラームを解除する）
        /// </summary>
        /// <param name="cu">コントローラーからの操作</param>
        public void AlarmButton_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            APLog.Print("StatusbarCntrol", APLog.LogLevel.INFO, "AlarmButton_Click_Sub()");
            // A call with cu true appends __FOR_CU__ to the log key, so button clicks and
            // controller operations are logged under different keys.
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_STATUS_CLICK_ALARM" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
            // If LiveIPAssist or its WcfCtl is null, the reset is skipped without error.
            _owner.LiveIPAssist?.WcfCtl?.ResetSelNty(SvResetSelNtyData.ResetType.ResetSelectAlarm, 0);
        }

        /// <summary>
        /// ERR 表示クリック（選択中エリアのレコーダーのエラーを解除する）
        /// </summary>
        private void ErrButton_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("StatusbarCntrol", APLog.LogLevel.INFO, "ErrButton_Click()");
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_STATUS_CLICK_ERROR", true, true, false, _G);
            _owner.LiveIPAssist?.WcfCtl?.ResetSelNty(SvResetSelNtyData.ResetType.ResetSelectError, 0);
        }

        #endregion
    }
}
