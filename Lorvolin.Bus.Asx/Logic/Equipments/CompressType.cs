/*
 * Names the compression formats as byte codes; Jpeg and Mpeg4 are aliases that share the values of
 * JPEG and MPEG4, so they compare equal.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 圧縮方式(CompressTypeExtensionsの表の順)
    /// </summary>
    public enum CompressType : byte
    {
        JPEG = 0,
        MJPEG = 1,
        MPEG4 = 2,
        H264 = 3,
        MPEG4_JPEG = 4,
        H265 = 5,
        Jpeg = JPEG,
        Mpeg4 = MPEG4,
        MPEG4_VGA_HD = 6,
        H264_baseLine = 7,
        H265SC = 8,
        H265SVC_T = 9,
        H265VCA = 10,
        H265VCA_Enh = 11,
        H265_VERTUEL = 12,
        FISHEYE_CORRECTION = 13,
        AUDIO1 = 14
    }
}
