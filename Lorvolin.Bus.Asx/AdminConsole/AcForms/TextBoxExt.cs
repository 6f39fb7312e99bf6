/*
 * Text box that filters typed characters in OnKeyPress through three checks in turn: a
 * prohibited-character list, an optional allowed-character list, and an input mode, while control
 * keys always pass. Clone copies these settings along with the font, size and other display
 * settings.
 */
using System;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 入力文字を制限できるテキストボックス
    /// </summary>
    public class TextBoxExt : TextBox
    {
        private bool m_limitedMode = true;
        private string m_validCharcters = string.Empty;
        /// <summary>
        /// Takes 0 to 3 as listed on SetInputMode; any other number allows every character.
        /// </summary>
        private int m_inputMode = 0;
        /// <summary>
        /// Characters refused in every mode, set through SetInputMode.
        /// </summary>
        private string m_patternChars = string.Empty;
        private bool m_enableCopyPaste = true;

        /// <summary>
        /// true: ValidCharcters の文字だけ入力できる（空なら制限しない）
        /// </summary>
        public bool LimitedMode
        {
            get { return m_limitedMode; }
            set { m_limitedMode = value; }
        }

        /// <summary>
        /// LimitedMode で入力できる文字
        /// </summary>
        public string ValidCharcters
        {
            get { return m_validCharcters; }
            set { m_validCharcters = (null == value) ? string.Empty : value; }
        }

        /// <summary>
        /// コピー・貼り付けを許可するか
        /// </summary>
        public bool EnableCopyPaste
        {
            get { return m_enableCopyPaste; }
            set
            {
                m_enableCopyPaste = value;
                // Setting ShortcutsEnabled to false turns off the control's shortcut keys and
                // context menu, which is where copy and paste come from.
                ShortcutsEnabled = value;
            }
        }

        /// <summary>
        /// 入力モードを設定する。
        /// 0: 全文字（制御文字除く） 1: 数字のみ 2: 英数字のみ 3: 半角（ASCII 表示文字）のみ
        /// </summary>
        public void SetInputMode(int mode)
        {
            SetInputMode(mode, string.Empty);
        }

        /// <summary>
        /// 入力モードと入力禁止文字を設定する
        /// </summary>
        public void SetInputMode(int mode, string prohibitedChars)
        {
            m_inputMode = mode;
            m_patternChars = (null == prohibitedChars) ? string.Empty : prohibitedChars;
        }

        /// <summary>
        /// 入力文字が許可されているか
        /// </summary>
        public bool IsAllowedChar(char c)
        {
            // All three checks must pass. Example: with mode 1, allowed "0123" and prohibited "3",
            // '3' fails the first check, '5' fails the second, and '2' passes all three.
            if (0 <= m_patternChars.IndexOf(c))
            {
                return false;
            }
            if (m_limitedMode && 0 < m_validCharcters.Length && 0 > m_validCharcters.IndexOf(c))
            {
                return false;
            }
            switch (m_inputMode)
            {
                case 1:
                    return Char.IsDigit(c);
                case 2:
                    // The 0x80 bound keeps letters and digits to ASCII, since IsLetterOrDigit also
                    // accepts full-width characters and other scripts.
                    return c < 0x80 && Char.IsLetterOrDigit(c);
                case 3:
                    // 0x20 to 0x7E runs from space through tilde.
                    return 0x20 <= c && c < 0x7f;
                default:
                    return true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // 制御文字（BackSpace 等）は常に通す
            if (!Char.IsControl(e.KeyChar) && !IsAllowedChar(e.KeyChar))
            {
                // Setting Handled drops the character; base is still called, so KeyPress
                // subscribers see the event marked as handled.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 表示設定と入力制限を写した新しいテキストボックスを作る
        /// </summary>
        public TextBoxExt Clone()
        {
            TextBoxExt text = new TextBoxExt();
            text.Font = Font;
            text.Size = Size;
            text.MaxLength = MaxLength;
            text.Enabled = Enabled;
            text.LimitedMode = LimitedMode;
            text.ValidCharcters = ValidCharcters;
            text.EnableCopyPaste = EnableCopyPaste;
            text.UseSystemPasswordChar = UseSystemPasswordChar;
            // The mode and the prohibited list come straight from the fields; the text itself is
            // not copied.
            text.SetInputMode(m_inputMode, m_patternChars);
            return text;
        }
    }
}
