using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 作業進捗表示ダイアログのインターフェース（ProgressBarForm が実装する）
    /// </summary>
    public interface IWorkProgressIndicationDialog
    {
        /// <summary>
        /// ダイアログ表示イベント
        /// </summary>
        event EventHandler Shown;

        /// <summary>
        /// ダイアログを閉じる前のイベント
        /// </summary>
        event CancelEventHandler Closing;

        /// <summary>
        /// ダイアログの結果
        /// </summary>
        DialogResult DialogResult { get; set; }

        /// <summary>
        /// モーダル表示する
        /// </summary>
        /// <returns>ダイアログの結果</returns>
        DialogResult ShowDialog();

        /// <summary>
        /// キャンセルボタンを非表示にする
        /// </summary>
        void NoDispCancel();

        /// <summary>
        /// コントロールボックスを非表示にする
        /// </summary>
        void NoControlBox();
    }
}
