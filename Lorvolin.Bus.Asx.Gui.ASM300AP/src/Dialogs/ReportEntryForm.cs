/*
 * WinForms report entry window tied to the OperationContent that opened it, with a settable
 * FrmClosingFlg and a StopImageArea hook.
 */
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 報告入力画面（運用画面のレポートボタンから開く）
    /// </summary>
    public class ReportEntryForm : Form
    {
        /// <summary>開いた運用画面</summary>
        private readonly OperationContent _owner;

        /// <summary>
        /// 運用画面の終了で閉じるか（true のとき確認なしで閉じる）
        /// </summary>
        public bool FrmClosingFlg { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">開いた運用画面</param>
        public ReportEntryForm(OperationContent owner)
        {
            _owner = owner;
            this.Text = "Report";
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// 画像エリアの再生を止める（運用画面で再生が始まったとき）
        /// この画面は画像エリアを持たないため止める再生はない。
        /// </summary>
        public void StopImageArea()
        {
            // This only writes a debug log entry, so calling it has no other effect on the form.
            APLog.Print("ReportEntryForm", APLog.LogLevel.Debug, "StopImageArea()");
        }
    }
}
