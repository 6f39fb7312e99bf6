using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 機器の4ストリームモード(EquipmentModel.FourStreamMode の値)
    /// </summary>
    public enum FourStreamModeValue
    {
        /// <summary>1チャンネルマルチモード(ConstantManager.FourStreamMode.Use)</summary>
        MultipleMode = ConstantManager.FourStreamMode.Use,
    }
}
