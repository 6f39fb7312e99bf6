/*
 * CreateController is the only public way to get an instance, because the constructor is private.
 * It throws PropEditorException carrying MainRetCode.ErrBadParm on every call. Unlike the NU, NX
 * and NXADL controllers, it takes no isUxFlg and has no IsUxFlg property.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.PropEditor;

namespace Lorvolin.Bus.AdminConsole.PropEditorNV
{
    /// <summary>
    /// NV 系レコーダーの設定エディタ（起動窓口）。
    /// NV 系のエディタ本体はこのリポジトリに無いため、CreateController は機種不明と同じ
    /// PropEditorException(ErrBadParm) を投げ、MainApp のエラー表示で終了する。
    /// </summary>
    public class PropEditorNVMainController : IDisposable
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

        private PropEditorNVMainController()
        {
            // CloseEditorFlag starts true and VerNo starts null, so a caller reading them sees no
            // version switch.
            CloseEditorFlag = true;
        }

        /// <summary>
        /// バージョンに合ったエディタを生成する
        /// </summary>
        /// <exception cref="PropEditorException">NV 系エディタが無い（ErrBadParm）</exception>
        public static PropEditorNVMainController CreateController(string verNo, Define.ActionMode actionMode, int colorMode)
        {
            // All three arguments are ignored, and a null verNo gets the same ErrBadParm code.
            throw new PropEditorException((int)MainRetCode.ErrBadParm);
        }

        /// <summary>
        /// エディタを表示する
        /// </summary>
        public DialogResult ShowDialog()
        {
            // Returns Cancel at once without showing any window.
            return DialogResult.Cancel;
        }

        public void Dispose()
        {
        }
    }
}
