using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 画面分割(ImageAreaUC.AreaModeとくらべる値)
    /// </summary>
    public static class AreaMode
    {
        /// <summary>1画面</summary>
        public const ImageAreaUC.AreaModeType ONE = ImageAreaUC.AreaModeType.OneMode;
    }
}
