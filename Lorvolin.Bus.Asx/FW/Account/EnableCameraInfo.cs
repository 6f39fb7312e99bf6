using System;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// ユーザーが利用可能な機器・カメラ
    /// </summary>
    [Serializable]
    public class EnableCameraInfo : AccountInfoCollectionItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="kind">種別（0:機器 1:カメラ）</param>
        /// <param name="hwId">機器ID またはカメラID</param>
        public EnableCameraInfo(int kind, int hwId)
        {
            this.Kind = kind;
            this.HWId = hwId;
        }
    }
}
