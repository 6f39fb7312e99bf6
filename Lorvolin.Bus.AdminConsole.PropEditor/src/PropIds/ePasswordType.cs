namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// パスワードの文字種の条件
    /// </summary>
    public enum ePasswordType
    {
        /// <summary>条件なし</summary>
        Any = 0,
        /// <summary>英字と数字の両方を含む</summary>
        AlphaNumeric,
    }
}
