/*
 * Validates a directory-service password as text of in-range length using only printable ASCII
 * from '!' to '~', so spaces are rejected.
 */
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// LDAP(ディレクトリサービス)のパスワードをチェックする(半角英数字記号のみ)
    /// </summary>
    public class CheckLDAP : CheckInputString
    {
        public CheckLDAP(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            return CheckLength() && _inputData.All(c => c > ' ' && c <= '~');
        }
    }
}
