using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 顔検出の結果(ライブ専用モニタから運用クライアントへ渡す)
    /// </summary>
    [Serializable]
    public class DetectResult_asm
    {
        private readonly float _score;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="score">顔のスコア</param>
        /// <param name="pose">顔の向き</param>
        /// <param name="thumbnail">顔のサムネイル画像</param>
        /// <param name="x">サムネイル内の顔の位置X</param>
        /// <param name="y">サムネイル内の顔の位置Y</param>
        /// <param name="width">顔の幅</param>
        /// <param name="height">顔の高さ</param>
        public DetectResult_asm(float score, int pose, byte[] thumbnail, int x, int y, int width, int height)
        {
            _score = score;
            Pose = pose;
            BytesImage = thumbnail;
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary> 顔の向き </summary>
        public int Pose { get; private set; }

        /// <summary> 顔のサムネイル画像 </summary>
        public byte[] BytesImage { get; private set; }

        public int X { get; private set; }

        public int Y { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary> 顔の位置・大きさ（X, Y, Width, Height の運用クライアントでの呼び名） </summary>
        public int FacePos_x { get { return X; } }
        public int FacePos_y { get { return Y; } }
        public int FacePos_w { get { return Width; } }
        public int FacePos_h { get { return Height; } }

        /// <summary>
        /// 顔のスコアを取得する
        /// </summary>
        public float GetDetectScore()
        {
            return _score;
        }
    }
}
