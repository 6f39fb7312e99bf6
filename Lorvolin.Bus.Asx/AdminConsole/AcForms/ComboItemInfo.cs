/*
 * Pairs an integer value with its display text for ComboBoxExt; the default constructor leaves
 * Value at 0 and Text empty.
 */
namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// コンボボックスの項目（表示文字列と内部値の組）
    /// </summary>
    public class ComboItemInfo
    {
        /// <summary>内部値</summary>
        public int Value { get; set; }

        /// <summary>表示文字列</summary>
        public string Text { get; set; }

        public ComboItemInfo()
        {
            Text = string.Empty;
        }

        public ComboItemInfo(int value, string text)
        {
            Value = value;
            Text = text;
        }

        /// <summary>
        /// ComboBox displays each entry through ToString, so the text shown is Text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
