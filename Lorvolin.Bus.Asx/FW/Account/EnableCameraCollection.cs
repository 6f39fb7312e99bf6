/*
 * A list of kind and ID pairs for usable equipment and cameras. Contains scans the items in order
 * and returns on the first match; an empty list returns false.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// ユーザーが利用可能な機器・カメラの一覧
    /// </summary>
    [Serializable]
    public class EnableCameraCollection : Collection<AccountInfoCollectionItem>
    {
        /// <summary>
        /// 種別と識別IDが一覧にあるか
        /// </summary>
        /// <param name="kind">種別（0:機器 1:カメラ）</param>
        /// <param name="hwId">機器ID またはカメラID</param>
        /// <returns>true:利用可能</returns>
        public bool Contains(int kind, int hwId)
        {
            foreach (AccountInfoCollectionItem item in this)
            {
                // Both fields must match, so kind 0 with ID 5 is a different entry from kind 1
                // with ID 5.
                if (item.Kind == kind && item.HWId == hwId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
