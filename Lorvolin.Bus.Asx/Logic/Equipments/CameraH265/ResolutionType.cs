/*
 * Lists the JPEG resolution names for the H.265 camera as a byte-backed enum. No member has an
 * explicit value, so each one takes its position in the list, starting at 0.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.CameraH265
{
    /// <summary>
    /// H.265カメラのJPEG解像度
    /// </summary>
    /// <remarks>
    /// ライブ表示(LiveComponent)が使う名前。数値はこの一覧の順(製品の値はリポジトリに無い)。
    /// </remarks>
    public enum ResolutionType : byte
    {
        /// <summary>
        /// The first member is 0 and each later member is one more, so inserting or reordering
        /// members shifts every later value. For example, QXGA is 1 and the last member,
        /// RESOLUTION_8M_4_3F_QUARTER, is 29.
        /// </summary>
        RESOLUTION_1_3M,
        QXGA,
        SXVGAGOP8,
        SXVGAGOP10,
        SXVGAGOP12,
        SVGA,
        VGA,
        VGAGOP10,
        VGAGOP12,
        VGAGOP13,
        QVGA,
        QVGAGOP7,
        QVGAGOP8,
        FHD,
        RESOLUTION_8M_16_9S_QUARTER,
        RESOLUTION_8M_16_9S_HALF,
        RESOLUTION_8M_16_9S_FALL,
        RESOLUTION_8M_4_3S_QUARTER,
        QXGA8M,
        RESOLUTION_8M_16_9M_QUARTER,
        RESOLUTION_8M_16_9M_HALF,
        RESOLUTION_8M_16_9M_FALL,
        RESOLUTION_8M_4_3XLA_QUARTER,
        XGA_8M_QUARTER,
        XGA_8M_HALF,
        XGA_8M_FALL,
        RESOLUTION_6M_16_9UHD,
        RESOLUTION_6M_16_9P_QUARTER,
        RESOLUTION_8M_4_3DOU_QUARTER,
        RESOLUTION_8M_4_3F_QUARTER,
    }
}
