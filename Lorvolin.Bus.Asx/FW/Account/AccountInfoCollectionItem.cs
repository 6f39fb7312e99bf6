using System;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// アカウント情報コレクションの要素
    /// </summary>
    [Serializable]
    public class AccountInfoCollectionItem
    {
        /// <summary>
        /// 種別（0:機器 1:カメラ）
        /// </summary>
        public int Kind { get; set; }

        /// <summary>
        /// 識別ID（種別 0 は機器ID、1 はカメラID）
        /// </summary>
        public int HWId { get; set; }
    }
}
