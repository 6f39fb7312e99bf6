using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 魚眼座標・切り出し座標データクラス
    /// </summary>
    public class FishEyeCropPosData
    {
        /// <summary>
        /// 取得元の再生状態（0:ライブ，1:再生）
        /// </summary>
        public int playState;

        /// <summary>
        /// 保存日時
        /// </summary>
        public DateTime SaveTime { get; set; }

        /// <summary>
        /// 種別（0:魚眼，1:1画PTZ，2:4画PTZ，4:ダブルパノラマ）
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 1画PTZの切り出し座標
        /// </summary>
        public double[] X1 { get; set; } = new double[1];
        public double[] Y1 { get; set; } = new double[1];
        public double[] Z1 { get; set; } = new double[1];

        /// <summary>
        /// 4画PTZの切り出し座標
        /// </summary>
        public double[] X4 { get; set; } = new double[4];
        public double[] Y4 { get; set; } = new double[4];
        public double[] Z4 { get; set; } = new double[4];

        /// <summary>
        /// ダブルパノラマの位置
        /// </summary>
        public double DP { get; set; }
    }
}
