/*
 * Holds the processed and unprocessed images of one visibility-enhancement run as JPEG byte
 * arrays, both set once by the constructor, and is marked serializable so the pair can be
 * serialized as a whole.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 可視性向上処理の結果(処理後と処理前の画像、JPEGのバイト列)
    /// </summary>
    [Serializable]
    public class VisibilityEnhancementResult
    {
        public VisibilityEnhancementResult(byte[] afterImage, byte[] beforeImage)
        {
            AfterImage = afterImage;
            BeforeImage = beforeImage;
        }

        /// <summary> 処理後の画像 </summary>
        public byte[] AfterImage { get; private set; }

        /// <summary> 処理前の画像 </summary>
        public byte[] BeforeImage { get; private set; }
    }
}
