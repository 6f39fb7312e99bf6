namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// テキスト入力欄の属性（RecProperties.GetTextProperty で取得）
    /// </summary>
    public class TextProperty
    {
        /// <summary>入力文字を制限するか</summary>
        public bool LimitedMode = false;
        /// <summary>最大文字数</summary>
        public int MaxLen = 32767;
        /// <summary>入力モード（TextBoxExt.SetInputMode）</summary>
        public int PattenMode = 0;
        /// <summary>入力禁止文字</summary>
        public string PattenChar = string.Empty;
        /// <summary>パスワード表示</summary>
        public bool UseSystemPassChar = false;
        /// <summary>コピー・貼り付けを許可するか</summary>
        public bool PermitCopyPaste = true;
    }
}
