/*
 * Numbers streams 1 to 4; the enum's default, 0, names none of them.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// MPEG/H.264 解像度のストリーム番号
    /// </summary>
    public enum MpegH264ResolutionType
    {
        Stream1 = 1,
        Stream2 = 2,
        Stream3 = 3,
        Stream4 = 4,
    }
}
