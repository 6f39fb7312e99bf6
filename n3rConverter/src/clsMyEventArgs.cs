using System;

namespace n3rConverter
{
    /// <summary>
    /// ファイル一覧操作のエラー通知イベント引数
    /// </summary>
    internal class clsMyEventArgs : EventArgs
    {
        /// <summary>
        /// エラーになったファイル名(パスを除く)
        /// </summary>
        public string ErrMes { get; set; }

        /// <summary>
        /// 表示するメッセージの番号(guiwords の message id)
        /// </summary>
        public int ErrMesNo { get; set; }
    }
}
