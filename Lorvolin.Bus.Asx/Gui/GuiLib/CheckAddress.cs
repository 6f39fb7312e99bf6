/*
 * Validates text as either a dotted IPv4 address or a host name, after the base length check.
 */
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// アドレス(IPv4アドレス または ホスト名)をチェックする
    /// </summary>
    public class CheckAddress : CheckInputString
    {
        public CheckAddress(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            if (!CheckLength())
            {
                return false;
            }
            return IsAddress(_inputData);
        }

        /// <summary>
        /// IPv4アドレス(各値0～255)、またはホスト名(英数字とハイフン、ドット区切り)か
        /// </summary>
        protected static bool IsAddress(string address)
        {
            string[] labels = address.Split('.');
            // Text made only of numeric labels is judged as IPv4 alone, so "1.2.3" fails rather
            // than passing as a host name. The length test runs before int.Parse, so long digit
            // runs never reach the parse.
            if (labels.All(l => l.Length > 0 && l.All(c => c >= '0' && c <= '9')))
            {
                // 数字のみならIPv4アドレス
                return labels.Length == 4 && labels.All(l => l.Length <= 3 && int.Parse(l) <= 255);
            }
            // Each host label needs 1 to 63 letters, digits or hyphens, with no hyphen at either
            // end, so "a..b" and "host-" fail.
            return labels.All(l => l.Length > 0 && l.Length <= 63
                && l.All(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-')
                && l[0] != '-' && l[l.Length - 1] != '-');
        }
    }
}
