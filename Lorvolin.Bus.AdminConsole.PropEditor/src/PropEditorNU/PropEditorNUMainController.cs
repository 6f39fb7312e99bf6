/*
 * The private constructor leaves the static CreateController as the only way to get an instance.
 * CreateController throws PropEditorException with MainRetCode.ErrBadParm on every call, whatever
 * the arguments, so callers land in their exception handling. ShowDialog reports Cancel without
 * opening a window, and Dispose frees nothing.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.PropEditor;

namespace Lorvolin.Bus.AdminConsole.PropEditorNU
{
    /// <summary>
    /// NU 系レコーダーの設定エディタ（起動窓口）。
    /// NU 系のエディタ本体はこのリポジトリに無いため、CreateController は機種不明と同じ
    /// PropEditorException(ErrBadParm) を投げ、MainApp のエラー表示で終了する。
    /// </summary>
    public class PropEditorNUMainController : IDisposable
    {
        /// <summary>出力（読込）ファイルパス</summary>
        public string OutPutBinPath { get; set; }

        /// <summary>新規作成時の出力ファイルパス</summary>
        public string NewSetFilePath { get; set; }

        /// <summary>カラーモード</summary>
        public int ColorMode { get; set; }

        /// <summary>エディタ終了フラグ（false: 版を切り替えて開き直す）</summary>
        public bool CloseEditorFlag { get; private set; }

        /// <summary>版切替時の新しいバージョン文字列</summary>
        public string VerNo { get; private set; }

        /// <summary>UX対応フラグ（版切替時に呼び出し元へ返す）</summary>
        public bool IsUxFlg { get; set; }

        private PropEditorNUMainController()
        {
            // A new instance starts with the flag true, meaning no version switch, and with VerNo
            // left null.
            CloseEditorFlag = true;
        }

        /// <summary>
        /// バージョンに合ったエディタを生成する
        /// </summary>
        /// <exception cref="PropEditorException">NU 系エディタが無い（ErrBadParm）</exception>
        public static PropEditorNUMainController CreateController(string verNo, Define.ActionMode actionMode, int colorMode, bool isUxFlg)
        {
            // verNo, actionMode, colorMode and isUxFlg are all ignored, so even a null verNo gets
            // this ErrBadParm code rather than a different exception.
            throw new PropEditorException((int)MainRetCode.ErrBadParm);
        }

        /// <summary>
        /// エディタを表示する
        /// </summary>
        public DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }

        public void Dispose()
        {
        }
    }
}
