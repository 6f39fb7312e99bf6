using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// 他のアプリケーション機能識別子一式
    /// </summary>
    internal class AppIdSet
    {
        #region #################  staticメンバ  #################

        /// <summary>他のアプリケーション機能識別子一式</summary>
        internal static Dictionary<string, int> AppIds;

        #endregion

    }
}
