using System.Drawing;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 可視性向上処理のマスク(処理しない領域)の設定
    /// </summary>
    [System.Serializable]
    public class EnhancementInfoMask
    {
        /// <summary>使用する(1)/しない(0)</summary>
        public int IsUse { get; set; }

        /// <summary>開始位置(画像に対する比率)</summary>
        public Point StartPosRatio { get; set; }

        /// <summary>終了位置(画像に対する比率)</summary>
        public Point EndPosRatio { get; set; }
    }
}
