using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 登録時に設定する解像度（CameraModel.ResolutionType の値）
    /// </summary>
    public enum ResolutionDefine
    {
        /// <summary>0.3メガピクセル(VGA)</summary>
        RESOLUTION_0M3_MEGAPIXEL = ResolutionType.Vga,
        /// <summary>3メガピクセル(QXGA)</summary>
        RESOLUTION_3_MEGAPIXEL = ResolutionType.Qxga,
    }
}
