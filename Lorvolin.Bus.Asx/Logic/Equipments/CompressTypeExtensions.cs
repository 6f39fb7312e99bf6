/*
 * Gives each compression type a combo-box label by indexing a fixed array with the enum's
 * underlying value. Several positions share the "M - JPEG" label.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// CompressType拡張
    /// </summary>
    public static class CompressTypeExtensions
    {
        /// <summary>
        /// コンボボックスの文字列に使用する情報へ変換する
        /// </summary>
        /// <param name="compressType">圧縮形態</param>
        /// <returns>情報</returns>
        public static string CompressListString(this CompressType compressType)
        {
            string[] compressString = { "M - JPEG", "M - JPEG", "MPEG - 4", "H.264", "M - JPEG", "H.265" };

            // The value must lie within the six entries; a larger one throws
            // IndexOutOfRangeException.
            return compressString[(byte)compressType];
        }
    }
}
